/*
 * One path-building step, which a shape applies to itself through Execute.
 */
namespace Tizen.UI.Primitives2D;

public interface IPath
{
    void Execute(Shape shape);
}
