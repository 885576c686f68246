/*
 * Factory methods that return path instructions typed as IPath, for building the sequences
 * CustomShape runs. Each method constructs the matching instruction class with its arguments
 * unchanged; nothing reaches a shape until the instruction is executed.
 */
namespace Tizen.UI.Primitives2D;

public static class Path
{
    public static IPath ArcTo(float x, float y, float radius, float startAngle, float sweep, bool closed)
    {
        return new ArcTo(x, y, radius, startAngle, sweep, closed);
    }

    /// <summary>
    /// The arguments keep the BezierTo constructor order, with the end point before the control
    /// points.
    /// </summary>
    public static IPath BezierTo(float endPointX, float endPointY, float controlPoint1X, float controlPoint1Y, float controlPoint2X, float controlPoint2Y)
    {
        return new BezierTo(endPointX, endPointY, controlPoint1X, controlPoint1Y, controlPoint2X, controlPoint2Y);
    }

    public static IPath Close()
    {
        return new Close();
    }

    public static IPath DrawCircle(float centerX, float centerY, float radius)
    {
        return new DrawCircle(centerX, centerY, radius);
    }

    public static IPath DrawOval(float centerX, float centerY, float radiusX, float radiusY)
    {
        return new DrawOval(centerX, centerY, radiusX, radiusY);
    }

    public static IPath DrawRoundRect(float x, float y, float width, float height, float radiusX, float radiusY)
    {
        return new DrawRoundRect(x, y, width, height, radiusX, radiusY);
    }

    public static IPath LineTo(float x, float y)
    {
        return new LineTo(x, y);
    }

    public static IPath MoveTo(float x, float y)
    {
        return new MoveTo(x, y);
    }
}
