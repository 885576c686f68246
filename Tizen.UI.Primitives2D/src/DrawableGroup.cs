/*
 * Groups drawables under one native group object and keeps a managed list in step with the native
 * children, so each Add, Remove and Clear updates both. Disposing the group detaches and disposes
 * each child that isn't already disposed.
 */
namespace Tizen.UI.Primitives2D;

public class DrawableGroup : Drawable
{
    private List<Drawable> _drawables = new List<Drawable>();

    public DrawableGroup() : this(Interop.DrawableGroup.New(), true)
    {
    }

    protected DrawableGroup(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The loop runs over a copy because Remove edits _drawables while it runs.
            foreach (Drawable drawable in _drawables.ToList())
            {
                if (drawable.IsDisposed) continue;
                Remove(drawable);
                drawable.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    public IReadOnlyCollection<Drawable> Drawables => _drawables.AsReadOnly();

    public void Add(Drawable drawable)
    {
        // An existing member is removed before it is added again, so it is never listed twice and
        // ends up last.
        if (_drawables.Contains(drawable))
        {
            Remove(drawable);
        }
        _drawables.Add(drawable);
        Interop.DrawableGroup.AddDrawable(Handle, drawable.Handle);
    }

    public void Remove(Drawable drawable)
    {
        _drawables.Remove(drawable);
        Interop.DrawableGroup.RemoveDrawable(Handle, drawable.Handle);
    }

    public void Clear()
    {
        _drawables.Clear();
        Interop.DrawableGroup.RemoveAllDrawables(Handle);
    }

    public bool Contains(Drawable drawable) => _drawables.Contains(drawable);
}
