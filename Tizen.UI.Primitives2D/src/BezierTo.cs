/*
 * Holds one cubic curve segment as a path instruction, and it touches a shape only when Execute is
 * called.
 */
namespace Tizen.UI.Primitives2D;

public class BezierTo : IPath
{
    public BezierTo(float endPointX, float endPointY, float controlPoint1X, float controlPoint1Y, float controlPoint2X, float controlPoint2Y)
    {
        EndPointX = endPointX;
        EndPointY = endPointY;
        ControlPoint1X = controlPoint1X;
        ControlPoint1Y = controlPoint1Y;
        ControlPoint2X = controlPoint2X;
        ControlPoint2Y = controlPoint2Y;
    }

    public float EndPointX { get; }

    public float EndPointY { get; }

    public float ControlPoint1X { get; }

    public float ControlPoint1Y { get; }

    public float ControlPoint2X { get; }
    public float ControlPoint2Y { get; }

    void IPath.Execute(Shape shape)
    {
        // The constructor takes the end point first, but the native call takes both control points
        // before the end point, so a change to this order would silently bend the curve.
        Interop.Shape.AddCubicTo(shape.Handle, ControlPoint1X, ControlPoint1Y, ControlPoint2X, ControlPoint2Y, EndPointX, EndPointY);
    }
}
