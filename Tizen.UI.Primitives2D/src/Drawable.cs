namespace Tizen.UI.Primitives2D;

/// <summary>
/// Base of everything a VectorView or DrawableGroup can hold: shapes, groups and pictures.
/// </summary>
public abstract class Drawable : NObject
{
    protected Drawable(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// Only the part of this drawable inside the clip drawable is shown.
    /// </summary>
    public void ClipPath(Drawable clip)
    {
        Interop.Drawable.SetClipPath(Handle, clip.Handle);
    }
}
