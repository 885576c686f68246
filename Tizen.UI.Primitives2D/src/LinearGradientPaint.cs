using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D;

/// <summary>
/// LinearGradientPaint draws a color gradient over an area, parameterized
/// by a line segment.
/// </summary>
public class LinearGradientPaint : GradientPaint
{
    private Point _startPoint;
    private Point _endPoint;

    /// <summary>
    /// Construct a new LinearGradientPaint
    /// </summary>
    public LinearGradientPaint() : this(0, 0, 1, 1)
    {
    }

    /// <summary>
    /// Construct a new LinearGradientPaint.
    /// </summary>
    /// <param name="startPointX">The X coordinate of the gradient line starting point</param>
    /// <param name="startPointY">The Y coordinate of the gradient line starting point</param>
    /// <param name="endPointX">The X coordinate of the gradient line ending point</param>
    /// <param name="endPointY">The Y coordinate of the gradient line ending point</param>
    public LinearGradientPaint(float startPointX, float startPointY, float endPointX, float endPointY) : base(Interop.LinearGradient.New(), true)
    {
        _startPoint = new Point(startPointX, startPointY);
        _endPoint = new Point(endPointX, endPointY);
        SetBounds(_startPoint, _endPoint);
    }

    /// <summary>
    /// Starting point of the gradient line, default: (0, 0),
    /// default unit: relative to the shape bounds, 0.0 ~ 1.0
    /// </summary>
    public Point StartPoint
    {
        get => _startPoint;
        set
        {
            _startPoint = value;
            // Both ends are always sent again, because the native bounds take the start and end
            // points together.
            SetBounds(_startPoint, EndPoint);
        }
    }

    /// <summary>
    /// Ending point of the gradient line, default: (1, 1),
    /// default unit: relative to the shape bounds, 0.0 ~ 1.0
    /// </summary>
    public Point EndPoint
    {
        get => _endPoint;
        set
        {
            _endPoint = value;
            SetBounds(StartPoint, _endPoint);
        }
    }

    private void SetBounds(Point startPoint, Point endPoint)
    {
        // Both native points live only for the duration of the SetBounds call.
        using var startPointHandle = startPoint.ToNative();
        using var endPointHandle = endPoint.ToNative();
        Interop.LinearGradient.SetBounds(Handle, startPointHandle, endPointHandle);
    }
}
