using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D;

/// <summary>
/// An Drawable that draws an image.
/// </summary>
public class ImageDrawable : Drawable
{
    private float _width;
    private float _height;
    private string _url = string.Empty;

    /// <summary>
    /// Creates ImageDrawable.
    /// </summary>
    /// <param name="url">The location of an image file</param>
    /// <param name="width">The width of drawing area</param>
    /// <param name="height">The height of drawing area</param>
    public ImageDrawable(string url, float width, float height) : base(Interop.Picture.New(), true)
    {
        _width = width;
        _height = height;
        Url = url;
    }

    /// <summary>
    /// Width
    /// </summary>
    public float Width
    {
        get => _width;
        set
        {
            _width = value;
            // Setting the width pushes the current height along with it, because the native size
            // is always set as a pair.
            SetSize(_width, Height);
        }
    }

    /// <summary>
    /// Height
    /// </summary>
    public float Height
    {
        get => _height;
        set
        {
            _height = value;
            SetSize(Width, _height);
        }
    }

    public string Url
    {
        get => _url;
        set
        {
            // Assigning the same URL again does not reload. The initial empty field means an empty
            // URL from the constructor triggers no load.
            if (_url != value)
            {
                _url = value;
                LoadImage(_url);
                SetSize(Width, Height);
            }
        }
    }

    private void SetSize(float width, float height)
    {
        // The native point is disposed right after the call, so the native side must not keep it.
        using var size = new Point(width, height).ToNative();
        Interop.Picture.SetSize(Handle, size);
    }

    private void LoadImage(string url)
    {
        Interop.Picture.Load(Handle, url);
    }
}
