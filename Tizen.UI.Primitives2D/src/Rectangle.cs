/*
 * A shape whose native path is one sharp-cornered rectangle built from the stored position and
 * size. The constructor draws it without a reset, and each setter stores the new value, clears the
 * native path and redraws. Changing Width from 10 to 20 therefore leaves a single rectangle of
 * width 20, not two.
 */
namespace Tizen.UI.Primitives2D;

public class Rectangle : Shape
{
    private float _x;
    private float _y;
    private float _width;
    private float _height;

    public Rectangle(float x, float y, float width, float height)
    {
        _x = x;
        _y = y;
        _width = width;
        _height = height;
        DrawRectangle(false);
    }

    public float X
    {
        get => _x;
        set
        {
            _x = value;
            DrawRectangle(true);
        }
    }

    public float Y
    {
        get => _y;
        set
        {
            _y = value;
            DrawRectangle(true);
        }
    }

    public float Width
    {
        get => _width;
        set
        {
            _width = value;
            DrawRectangle(true);
        }
    }

    public float Height
    {
        get => _height;
        set
        {
            _height = value;
            DrawRectangle(true);
        }
    }


    private void DrawRectangle(bool reset = true)
    {
        if (reset) Interop.Shape.ResetPath(Handle);
        Interop.Shape.AddRect(Handle, X, Y, Width, Height, 0, 0);
    }
}
