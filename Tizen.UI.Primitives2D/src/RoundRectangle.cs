namespace Tizen.UI.Primitives2D;

/// <summary>
/// RoundRectangle is a kind of shape class for drawing round rectangle.
/// </summary>
public class RoundRectangle : Shape
{
    private float _x;
    private float _y;
    private float _width;
    private float _height;
    private float _radiusX;
    private float _radiusY;

    /// <summary>
    /// Creates RoundRectangle.
    /// </summary>
    /// <param name="x">Location X to be drawn</param>
    /// <param name="y">Location Y to be drawn</param>
    /// <param name="width">Width</param>
    /// <param name="height">Height</param>
    /// <param name="radiusX">Radius for X</param>
    /// <param name="radiusY">Radius for Y</param>
    public RoundRectangle(float x, float y, float width, float height, float radiusX, float radiusY)
    {
        _x = x;
        _y = y;
        _width = width;
        _height = height;
        _radiusX = radiusX;
        _radiusY = radiusY;
        // Drawn without a reset, since a new shape has no path yet.
        DrawRoundRectangle(false);
    }

    /// <summary>
    /// Location X to be drawn
    /// </summary>
    public float X
    {
        get => _x;
        set
        {
            _x = value;
            DrawRoundRectangle(true);
        }
    }

    /// <summary>
    /// Location Y to be drawn
    /// </summary>
    public float Y
    {
        get => _y;
        set
        {
            _y = value;
            DrawRoundRectangle(true);
        }
    }

    /// <summary>
    /// Width to be drawn
    /// </summary>
    public float Width
    {
        get => _width;
        set
        {
            _width = value;
            DrawRoundRectangle(true);
        }
    }

    /// <summary>
    /// Height to be drawn
    /// </summary>
    public float Height
    {
        get => _height;
        set
        {
            _height = value;
            DrawRoundRectangle(true);
        }
    }

    /// <summary>
    /// Radius for X
    /// </summary>
    public float RadiusX
    {
        get => _radiusX;
        set
        {
            _radiusX = value;
            DrawRoundRectangle(true);
        }
    }

    /// <summary>
    /// Radius for Y
    /// </summary>
    public float RadiusY
    {
        get => _radiusY;
        set
        {
            _radiusY = value;
            DrawRoundRectangle(true);
        }
    }

    private void DrawRoundRectangle(bool reset = true)
    {
        // Clears the old outline so changing one value replaces the rectangle instead of adding
        // another.
        if (reset) Interop.Shape.ResetPath(Handle);
        // Radii of zero here give square corners.
        Interop.Shape.AddRect(Handle, X, Y, Width, Height, RadiusX, RadiusY);
    }
}
