using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D;

/// <summary>
/// RadialGradientPaint draws a color gradient over an area, parameterized
/// by a radial circle.
/// </summary>
public class RadialGradientPaint : GradientPaint
{
    private Point _center;
    private float _radius;

    /// <summary>
    /// Construct a new RadialGradientPaint.
    /// </summary>
    public RadialGradientPaint() : this(0, 0, 1)
    {
    }

    /// <summary>
    /// Construct a new RadialGradientPaint.
    /// </summary>
    /// <param name="centerX">The X coordinate of the center</param>
    /// <param name="centerY">The Y coordinate of the center</param>
    /// <param name="radius">Radius of the 360 degrees circle</param>
    public RadialGradientPaint(float centerX, float centerY, float radius) : base(Interop.RadialGradient.New(), true)
    {
        _center = new Point(centerX, centerY);
        _radius = radius;
        SetBounds(_center, _radius);
    }

    /// <summary>
    /// Defines the center of the 360 degrees circle used to position the color gradient,
    /// default: (0, 0), default unit: relative to the shape bounds, 0.0 ~ 1.0.
    /// </summary>
    public Point Center
    {
        get => _center;
        set
        {
            _center = value;
            // The centre and radius are sent together, so changing one resends the other
            // unchanged.
            SetBounds(_center, Radius);
        }
    }

    /// <summary>
    /// Define a radius of the 360 degrees circle.
    /// default: (relative to the shape bounds) 1.0, default unit: relative to the shape bounds, 0.0 ~ 1.0
    /// </summary>

    public float Radius
    {
        get => _radius;
        set
        {
            _radius = value;
            SetBounds(Center, _radius);
        }
    }

    private void SetBounds(Point center, float radius)
    {
        using var centerHandle = center.ToNative();
        // The native centre handle is disposed once this call returns.
        Interop.RadialGradient.SetBounds(Handle, centerHandle, radius);
    }
}
