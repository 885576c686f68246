namespace Tizen.UI.Components.Animations;

/// <summary>
/// A cubic Bezier easing curve from (0, 0) to (1, 1) with two control points, as in CSS
/// cubic-bezier(x1, y1, x2, y2). The y of a control point may leave 0..1 to overshoot.
/// </summary>
public class Bezier : Easing
{
    private readonly Point _p1;
    private readonly Point _p2;

    public Bezier(Point p1, Point p2)
    {
        _p1 = p1;
        _p2 = p2;
    }

    /// <summary>
    /// Finds the curve parameter whose x is t (Newton steps, bisection as fallback) and returns
    /// the y there.
    /// </summary>
    public override float Ease(float t)
    {
        if (t <= 0f)
        {
            return 0f;
        }
        if (t >= 1f)
        {
            return 1f;
        }

        float s = t;
        for (int i = 0; i < 8; i++)
        {
            float error = Coordinate(s, _p1.X, _p2.X) - t;
            if (MathF.Abs(error) < 1e-5f)
            {
                return Coordinate(s, _p1.Y, _p2.Y);
            }
            float slope = Slope(s, _p1.X, _p2.X);
            if (MathF.Abs(slope) < 1e-6f)
            {
                break;
            }
            s -= error / slope;
        }

        float low = 0f, high = 1f;
        s = t;
        for (int i = 0; i < 30; i++)
        {
            float x = Coordinate(s, _p1.X, _p2.X);
            if (MathF.Abs(x - t) < 1e-5f)
            {
                break;
            }
            if (x < t)
            {
                low = s;
            }
            else
            {
                high = s;
            }
            s = (low + high) / 2f;
        }
        return Coordinate(s, _p1.Y, _p2.Y);
    }

    private static float Coordinate(float s, float c1, float c2)
    {
        float u = 1f - s;
        return 3f * u * u * s * c1 + 3f * u * s * s * c2 + s * s * s;
    }

    private static float Slope(float s, float c1, float c2)
    {
        float u = 1f - s;
        return 3f * u * u * c1 + 6f * u * s * (c2 - c1) + 3f * s * s * (1f - c2);
    }
}
