/*
 * Represents one arc step of a shape's path. Its Execute passes the stored coordinates, radius,
 * start angle, sweep and closed flag unchanged to Interop.Shape.AddArc on the shape's native
 * handle.
 */
namespace Tizen.UI.Primitives2D;

public class ArcTo : IPath
{
    public ArcTo(float x, float y, float radius, float startAngle, float sweep, bool closed)
    {
        X = x;
        Y = y;
        Radius = radius;
        StartAngle = startAngle;
        Sweep = sweep;
        Closed = closed;
    }

    public float X { get; }

    public float Y { get; }

    public float Radius { get; }

    public float StartAngle { get; }

    public float Sweep { get; }

    public bool Closed { get; }

    void IPath.Execute(Shape shape)
    {
        Interop.Shape.AddArc(shape.Handle, X, Y, Radius, StartAngle, Sweep, Closed);
    }
}
