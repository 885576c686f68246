/*
 * Builds a shape's native path from a caller-supplied sequence of path instructions, and runs them
 * in order against the shape each time Path is assigned.
 */
using Tizen.UI.Internal;

namespace Tizen.UI.Primitives2D;

/// <summary>
/// Custom shape requires a border path of the drawing shape.
/// </summary>
public class CustomShape : Shape
{
    private IEnumerable<IPath> _path = null;

    public CustomShape(IEnumerable<IPath> path = null)
    {
        Path = path;
    }

    public IEnumerable<IPath> Path
    {
        get
        {
            return _path;
        }
        set
        {
            // The previous path is cleared first, so the new instructions replace the old ones
            // rather than appending to them.
            if (_path != null) ResetPath();

            _path = value;
            SetPath(_path);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Assigning null resets the native path and runs no instructions.
            Path = null;
        }
        base.Dispose(disposing);
    }

    private void SetPath(IEnumerable<IPath> path)
    {
        if (path == null) return;
        foreach (var instruction in path)
            instruction.Execute(this);
    }

    private void ResetPath()
    {
        Interop.Shape.ResetPath(Handle);
    }
}
