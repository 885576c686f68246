/*
 * Tests whether either component of a point, size or rectangle is exactly zero; 0.001 counts as
 * nonzero.
 */
namespace Tizen.UI.Components;

public static class UIVectorExtensions
{
    public static bool HasZero(this Point vector2)
    {
        return vector2.X == 0 || vector2.Y == 0;
    }

    public static bool HasZero(this Size vector2)
    {
        return vector2.Width == 0 || vector2.Height == 0;
    }

    public static bool HasZeroSize(this Rect rect)
    {
        return rect.Width == 0 || rect.Height == 0;
    }
}
