/*
 * A path instruction that adds a circle: Execute passes Radius as both radii to AddCircle, the
 * same call DrawOval uses.
 */
namespace Tizen.UI.Primitives2D;

public class DrawCircle : IPath
{
    public DrawCircle(float centerX, float centerY, float radius)
    {
        CenterX = centerX;
        CenterY = centerY;
        Radius = radius;
    }

    public float CenterX { get; }

    public float CenterY { get; }

    public float Radius { get; }

    void IPath.Execute(Shape shape)
    {
        Interop.Shape.AddCircle(shape.Handle, CenterX, CenterY, Radius, Radius);
    }
}
