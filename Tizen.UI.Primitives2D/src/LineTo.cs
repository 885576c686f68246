/*
 * A path instruction that adds a straight line to the stored point via AddLineTo on the shape's
 * handle.
 */
namespace Tizen.UI.Primitives2D;

public class LineTo : IPath
{
    public LineTo(float x, float y)
    {
        X = x;
        Y = y;
    }

    public float X { get; }

    public float Y { get; }

    void IPath.Execute(Shape shape)
    {
        Interop.Shape.AddLineTo(shape.Handle, X, Y);
    }
}
