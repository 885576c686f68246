/*
 * A path instruction that adds an ellipse with separate horizontal and vertical radii; with
 * RadiusX equal to RadiusY it matches DrawCircle.
 */
namespace Tizen.UI.Primitives2D;

public class DrawOval : IPath
{
    public DrawOval(float centerX, float centerY, float radiusX, float radiusY)
    {
        CenterX = centerX;
        CenterY = centerY;
        RadiusX = radiusX;
        RadiusY = radiusY;
    }

    public float CenterX { get; }

    public float CenterY { get; }

    public float RadiusX { get; }

    public float RadiusY { get; }

    void IPath.Execute(Shape shape)
    {
        Interop.Shape.AddCircle(shape.Handle, CenterX, CenterY, RadiusX, RadiusY);
    }
}
