namespace Tizen.UI.Primitives2D;

/// <summary>
/// Base of drawables with a native path; subclasses add path commands, paints fill and stroke it.
/// </summary>
public abstract class Shape : Drawable
{
    protected Shape() : base(Interop.Shape.New(), true)
    {
    }

    public void Fill(IPaint paint)
    {
        paint.Fill(this);
    }

    public void Stroke(IPaint paint)
    {
        paint.Stroke(this);
    }
}
