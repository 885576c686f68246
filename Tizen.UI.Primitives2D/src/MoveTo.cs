/*
 * A path instruction whose Execute sends the stored point to AddMoveTo on the shape's handle.
 */
namespace Tizen.UI.Primitives2D;

public class MoveTo : IPath
{
    public MoveTo(float x, float y)
    {
        X = x;
        Y = y;
    }

    public float X { get; }

    public float Y { get; }

    void IPath.Execute(Shape shape)
    {
        Interop.Shape.AddMoveTo(shape.Handle, X, Y);
    }
}
