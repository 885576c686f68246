/*
 * A path instruction that adds a rectangle with rounded corners, forwarding position, size and
 * both corner radii to AddRect; DrawRect makes the same call with zero radii.
 */
namespace Tizen.UI.Primitives2D;

public class DrawRoundRect : IPath
{
    public DrawRoundRect(float x, float y, float width, float height, float radiusX, float radiusY)
    {
        X = x;
        Y = y;
        Width = width;
        Height = height;
        RadiusX = radiusX;
        RadiusY = radiusY;
    }

    public float X { get; }

    public float Y { get; }

    public float Width { get; }

    public float Height { get; }

    public float RadiusX { get; }

    public float RadiusY { get; }

    void IPath.Execute(Shape shape)
    {
        Interop.Shape.AddRect(shape.Handle, X, Y, Width, Height, RadiusX, RadiusY);
    }
}
