/*
 * A view that hosts drawables on a native canvas. It mirrors the canvas children in a managed list
 * that Add, Remove and Clear update together with the native side, and on relayout it sets the
 * canvas view box to the view's current width and height. Disposing the view detaches and disposes
 * each child that isn't already disposed.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D;

public class VectorView : View
{
    /// <summary>
    /// The property index for the view box is looked up once and shared by all instances.
    /// </summary>
    private static readonly int VIEWBOX = Interop.CanvasView.PropertyViewBoxGet();
    private List<Drawable> _drawables = new List<Drawable>();
    private float _width;
    private float _height;

    public VectorView() : this(Interop.CanvasView.New(), true)
    {
    }

    protected VectorView(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
        Relayout += OnRelayout;
    }

    private void OnRelayout(object? sender, EventArgs e)
    {
        float width = Width;
        float height = Height;
        // The cached size skips the property write when a relayout leaves the size unchanged;
        // because the cache starts at 0 by 0, a first layout of zero size sets nothing.
        if (_width != width || _height != height)
        {
            _width = width;
            _height = height;

            var size = new Size(width, height);
            using var nativeSize = size.ToNative();
            DaliProperty.Set(this, VIEWBOX, nativeSize);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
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
        if (_drawables.Contains(drawable))
        {
            Remove(drawable);
        }
        _drawables.Add(drawable);
        Interop.CanvasView.AddDrawable(Handle, drawable.Handle);
    }

    public void Remove(Drawable drawable)
    {
        _drawables.Remove(drawable);
        Interop.CanvasView.RemoveDrawable(Handle, drawable.Handle);
    }

    public void Clear()
    {
        _drawables.Clear();
        Interop.CanvasView.RemoveAllDrawables(Handle);
    }

    public bool Contains(Drawable drawable) => _drawables.Contains(drawable);
}
