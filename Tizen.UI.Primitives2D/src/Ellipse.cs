/*
 * A shape whose native path is one ellipse built from the four stored values. The constructor
 * draws it once without a reset, and each property setter clears the native path and then redraws,
 * so the path matches the current fields.
 */
namespace Tizen.UI.Primitives2D;

public class Ellipse : Shape
{
    private float _centerX;
    private float _centerY;
    private float _radiusX;
    private float _radiusY;

    public Ellipse(float centerX, float centerY, float radiusX, float radiusY)
    {
        _centerX = centerX;
        _centerY = centerY;
        _radiusX = radiusX;
        _radiusY = radiusY;
        DrawEllipse(false);
    }

    public float CenterX
    {
        get => _centerX;
        set
        {
            _centerX = value;
            DrawEllipse(true);
        }
    }

    public float CenterY
    {
        get => _centerY;
        set
        {
            _centerY = value;
            DrawEllipse(true);
        }
    }

    public float RadiusX
    {
        get => _radiusX;
        set
        {
            _radiusX = value;
            DrawEllipse(true);
        }
    }

    public float RadiusY
    {
        get => _radiusY;
        set
        {
            _radiusY = value;
            DrawEllipse(true);
        }
    }

    private void DrawEllipse(bool reset = true)
    {
        // Without the reset, every change would append another ellipse to the path instead of
        // replacing the old one.
        if (reset) Interop.Shape.ResetPath(Handle);
        Interop.Shape.AddCircle(Handle, CenterX, CenterY, RadiusX, RadiusY);
    }
}
