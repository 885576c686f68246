/*
 * A path instruction whose Execute calls Interop.Shape.Close on the shape's handle.
 */
namespace Tizen.UI.Primitives2D;

public class Close : IPath
{
    public Close()
    {
    }

    void IPath.Execute(Shape shape)
    {
        Interop.Shape.Close(shape.Handle);
    }
}
