/*
 * A path instruction that adds a sharp-cornered rectangle: Execute calls AddRect with both corner
 * radii fixed at zero.
 */
namespace Tizen.UI.Primitives2D;

public class DrawRect : IPath
{
    public DrawRect(float x, float y, float width, float height)
    {
        X = x;
        Y = y;
        Width = width;
        Height = height;
    }

    public float X { get; }

    public float Y { get; }

    public float Width { get; }

    public float Height { get; }

    void IPath.Execute(Shape shape)
    {
        Interop.Shape.AddRect(shape.Handle, X, Y, Width, Height, 0, 0);
    }
}
